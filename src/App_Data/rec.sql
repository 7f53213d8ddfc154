-- Esquema do banco "rec" (PostgreSQL). Pode ser carregado mais de uma vez.

CREATE TABLE IF NOT EXISTS carteira (
    id serial PRIMARY KEY,
    nome text NOT NULL,
    cnpj text NOT NULL UNIQUE,
    habilitar_elegibilidade_valor_nominal_maximo boolean NOT NULL DEFAULT false,
    elegibilidade_valor_nominal_maximo numeric(18,2),
    habilitar_elegibilidade_valor_aquisicao_minimo boolean NOT NULL DEFAULT false,
    elegibilidade_valor_aquisicao_minimo numeric(18,2),
    habilitar_elegibilidade_valor_aquisicao_maximo boolean NOT NULL DEFAULT false,
    elegibilidade_valor_aquisicao_maximo numeric(18,2)
);

CREATE TABLE IF NOT EXISTS importacao (
    id serial PRIMARY KEY,
    id_carteira integer NOT NULL REFERENCES carteira (id),
    layout text NOT NULL,
    nome_arquivo text,
    usuario text,
    data_importacao timestamp NOT NULL,
    status_workflow text NOT NULL,
    login_aprovacao text,
    data_aprovacao timestamp,
    retorno_certificadora text
);

CREATE TABLE IF NOT EXISTS titulo (
    id serial PRIMARY KEY,
    id_importacao integer NOT NULL REFERENCES importacao (id),
    id_carteira integer NOT NULL REFERENCES carteira (id),
    numero_documento text NOT NULL,
    cpf_cnpj_sacado text,
    nome_sacado text,
    data_vencimento date,
    valor_nominal numeric(18,2),
    valor_aquisicao numeric(18,2),
    elegivel boolean NOT NULL,
    motivo_inelegibilidade text,
    id_importacao_baixa integer REFERENCES importacao (id),
    data_pagamento date,
    valor_pago numeric(18,2),
    status_duplicata text,
    data_documento_concluido timestamp
);

CREATE TABLE IF NOT EXISTS log_integracao_certificadora (
    guid uuid PRIMARY KEY,
    id_header integer,
    metodo text,
    certificadora text,
    layout text,
    data timestamp,
    dados text
);

CREATE TABLE IF NOT EXISTS consulta_dinamica (
    nome text PRIMARY KEY,
    sql text NOT NULL
);

INSERT INTO consulta_dinamica (nome, sql) VALUES ('TitulosCarteira',
    'SELECT t.numero_documento, t.nome_sacado, t.data_vencimento, t.valor_nominal, t.valor_aquisicao, t.elegivel, t.data_pagamento, t.valor_pago FROM titulo t WHERE t.id_carteira = @idCarteira ORDER BY t.id')
ON CONFLICT (nome) DO NOTHING;
